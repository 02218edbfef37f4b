/*
 * Runs one frame of a SubForm: it filters conflicting key input, honours a start-up delay and
 * plays any queued jingle, then branches on type_ to read keys and soft labels for that kind of
 * form. Menu types read FrameMenu's choice and push a follow-up form or clear the menus.
 * Confirmation steps push a dialog, keep it in dialog_, and read its result_ on a later frame.
 * List types keep select_ and scrollValue_ in step so the selected row stays inside the visible
 * window. Animated types count frame_ or tempAnime_cnt and let a confirm press skip to the end
 * before a second press closes the form.
 */
using main;
namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// This is the per-frame handler for every SubForm type, and it dispatches on type_.
        /// Branches that push, pop or close forms return that call's result. Types not listed here
        /// go to UpdateShopAndEvents.
        /// </summary>
        public override bool Update()
        {
            // The base frame runs first, and err_method is then set to this method's name before
            // any input is read.
            base.Update();
            err_method = "update()";
            // k counts how many of the four key codes 131072, 524288, 65536 and 262144 are held in
            // this frame.
            int k = 0;
            if (canvas_.CheckKeyState(131072))
            {
                k++;
            }
            if (canvas_.CheckKeyState(524288))
            {
                k++;
            }
            if (canvas_.CheckKeyState(65536))
            {
                k++;
            }
            if (canvas_.CheckKeyState(262144))
            {
                k++;
            }
            // When two or more of those keys are held together, the key buffer is cleared before
            // any branch below reads input.
            if (k > 1)
            {
                canvas_.ClearKeyBuffer();
            }
            form.FormManager fm = FormManager.GetInstance();
            // untilActiveHide_ is reset at the start of every frame, before the early-return delay
            // below.
            untilActiveHide_ = false;
            // wait_ delays the form's own logic. For example, with wait_ = 3 the first two frames
            // only draw all forms and return true. On the third frame wait_ reaches 0 and the
            // frame goes on to the type branches.
            if (wait_ > 0)
            {
                formMan_.DrawAllForms();
                wait_--;
                if (wait_ > 0)
                {
                    return true;
                }
            }
            // The modulo wraps the counter back to 0 when it reaches int.MaxValue, so the
            // increment cannot overflow.
            loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
            // A queued jingle is played once, and jingle_ goes back to -1 so that it is not
            // replayed on the next frame.
            if (jingle_ != -1)
            {
                apdat_.PlayJingle(jingle_);
            }
            jingle_ = -1;
            // The two entries of resCom2_.seb are advanced on every frame, whatever the form type.
            apdat_.resCom2_.seb[0].Frame();
            apdat_.resCom2_.seb[1].Frame();
            // These three dialog types share one selector. Key 262144 moves forward and key 65536
            // moves back through selectButtons_, and both wrap. For example, with two buttons,
            // select_ goes 0 → 1 → 0, and backing off 0 gives (0 - 1 + 2) % 2 = 1.
            if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU || type_ == TYPE_DIALOG_CHARA)
            {
                if (canvas_.CheckKeyRepeat(262144))
                {
                    select_ = (select_ + 1) % selectButtons_.Length;
                }
                else if (canvas_.CheckKeyRepeat(65536))
                {
                    select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
                }
                else if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // The chosen index is stored in result_ before the pop, so the form underneath
                    // can read it. Soft label 3 pops without touching result_.
                    result_ = select_;
                    fm.Pop();
                    // For TYPE_NO_MYMENU, choosing button 0 opens the browser at AppData.SITE_URL
                    // after the form is popped.
                    if (type_ == TYPE_NO_MYMENU && result_ == 0)
                    {
                        bririlin.unity.ui.Canvas.OpenBrowser(main.AppData.SITE_URL);
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MAIN_MENU)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                frame2_ = (frame2_ + 1) % int.MaxValue;
                // dialog_ is read once and then cleared. A result of -1 closes every menu form.
                // Any other result falls through to normal menu handling in the same frame.
                if (dialog_ != null)
                {
                    int result = dialog_.result_;
                    dialog_ = null;
                    if (result == -1)
                    {
                        return apdat_.RemoveAllMenuForms();
                    }
                }
                int padx = 59;
                // FrameMenu returns null when nothing is chosen. Otherwise element 0 is the chosen
                // menu id and element 1 a value that this method does not use.
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    // The first time the build menu is chosen, bit 4 of flg_eventAct is set and
                    // talk 50 is pushed ahead of the build form. The bit stops the talk from
                    // showing again.
                    if (i == MENU_BUILD)
                    {
                        {
                            p_data.ChSpecialModel();
                            if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct, 4))
                            {
                                p_data.flg_eventAct = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct, 4);
                                Push(MakeTalkForm(50));
                            }
                            Push(new form.SubForm(TYPE_BUILD));
                        }
                    }
                    else if (i == MENU_AREA)
                    {
                        Push(new form.SubForm(TYPE_AREA_TOP2));
                    }
                    else if (i == MENU_ACTION)
                    {
                        // Sub-menus open beside this menu, 59 pixels to the right and 22 pixels
                        // lower per row. For example, select_ = 2 places the sub-menu at (x_ + 59,
                        // y_ + 44).
                        return Push(new form.SubForm(TYPE_ACTION_MENU, x_ + padx, y_ + 22 * select_));
                    }
                    else if (i == MENU_INFO)
                    {
                        return Push(new form.SubForm(TYPE_INFO_MENU, x_ + padx, y_ + 22 * select_));
                    }
                    else if (i == MENU_SYSTEM)
                    {
                        return Push(new form.SubForm(TYPE_SYSTEM_MENU, x_ + padx, y_ + 22 * select_));
                    }
                    else if (i == MENU_SHARE)
                    {
                        return Push(MakeShareWindow(0));
                    }
                    return apdat_.RemoveAllMenuForms();
                }
                // Soft label 7 opens the save form, but only on frames where FrameMenu made no
                // choice.
                if (apdat_.IsPushSoftLabel(7))
                {
                    return Push(new form.SubForm(TYPE_SAVE));
                }
            }
            else if (type_ == TYPE_SETTING_MENU)
            {
                // A pending dialog is resolved before any menu input. A result of 0 pops this
                // form, the dialog is cleared either way, and the frame returns false.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        Pop();
                    }
                    dialog_ = null;
                    return false;
                }
                // Every choice in this menu closes all menu forms. The chosen id is read but not
                // used.
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_ACTION_MENU)
            {
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    // The area, tenant-buy, clerk and advertise entries push a form and then fall
                    // through to RemoveAllMenuForms. The rank-up and sale entries return before
                    // reaching it.
                    if (i == MENU_AREA)
                    {
                        Push(new form.SubForm(TYPE_AREA_TOP));
                    }
                    else if (i == MENU_BUYTENANT)
                    {
                        Push(new form.SubForm(TYPE_SKILL_BUY_TENANT));
                    }
                    else if (i == MENU_RANKUP)
                    {
                        // The rank-up choice has three outcomes. When depart_lv is 5 it shows talk
                        // 95. When flg_nextRankWatch is set it opens the rank-up form with
                        // argument 0. Otherwise it shows talk 107.
                        if (p_data.depart_lv == 5)
                        {
                            return Push(MakeTalkForm(95));
                        }
                        else if (p_data.flg_nextRankWatch)
                        {
                            return Push(new form.SubForm(TYPE_MONTH_RANKUP, 0));
                        }
                        else
                        {
                            return Push(MakeTalkForm(107));
                        }
                    }
                    else if (i == MENU_CLERK)
                    {
                        Push(new form.SubForm(TYPE_CLERK_MANAGER));
                    }
                    else if (i == MENU_ADVERTISE)
                    {
                        Push(new form.SubForm(TYPE_ADVERTISE));
                    }
                    else if (i == MENU_SALE)
                    {
                        {
                            // Sale mode hands control to frmTest_. That form is put into state 5
                            // with a put rect of -1 and made the current form. The first-time talk
                            // 67, guarded by bit 262144, is pushed onto frmTest_ rather than onto
                            // this form.
                            apdat_.frmTest_.ChangeState(5);
                            apdat_.frmTest_.SetPutTenantRect(-1);
                            formMan_.ChangeCurrentForm(apdat_.frmTest_, false);
                            if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct, 262144))
                            {
                                p_data.flg_eventAct = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct, 262144);
                                apdat_.frmTest_.Push(MakeTalkForm(67));
                            }
                            // Bit 16 of flg_newMark is cleared. The branch returns true, so
                            // RemoveAllMenuForms is not called for a sale.
                            p_data.flg_newMark = bririlin.unity.util.BitUtil.Off(p_data.flg_newMark, 16);
                            return true;
                        }
                    }
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_LIST_MENU)
            {
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    // The store and customer entries push their list form. Every choice, matched
                    // or not, then ends in RemoveAllMenuForms.
                    if (i == MENU_STORE)
                    {
                        Push(new form.SubForm(TYPE_TENANT_ALL));
                    }
                    else if (i == MENU_CUSTOMER)
                    {
                        Push(new form.SubForm(TYPE_CUSTOMER_LIST));
                    }
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_INFO_MENU)
            {
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    // Each of the five info entries pushes its own form, and the branch then ends
                    // in RemoveAllMenuForms like the other menus.
                    if (i == MENU_DEPART)
                    {
                        Push(new form.SubForm(TYPE_DEPART_INFO));
                    }
                    else if (i == MENU_INCOME)
                    {
                        Push(new form.SubForm(TYPE_TENANT_INCOME));
                    }
                    else if (i == MENU_DICTIONARY)
                    {
                        Push(new form.SubForm(TYPE_SPFLOOR_DICTIONARY));
                    }
                    else if (i == MENU_STORE)
                    {
                        Push(new form.SubForm(TYPE_TENANT_ALL));
                    }
                    else if (i == MENU_CUSTOMER)
                    {
                        Push(new form.SubForm(TYPE_CUSTOMER_LIST));
                    }
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_SYSTEM_MENU)
            {
                // A dialog answered with 0 either opens the site URL, when its dialogId_ is 99, or
                // removes every form. Any other answer just clears dialog_, and the menu then runs
                // as usual in the same frame.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        if (dialog_.dialogId_ == 99)
                        {
                            dialog_ = null;
                            bririlin.unity.ui.Canvas.OpenBrowser(main.AppData.SITE_URL);
                        }
                        else
                        {
                            return formMan_.RemoveAllForms();
                        }
                    }
                    dialog_ = null;
                }
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    if (i == MENU_SAVE)
                    {
                        Push(new form.SubForm(TYPE_SAVE));
                    }
                    else if (i == MENU_CONFIG)
                    {
                        Push(new form.SubForm(TYPE_CONFIG));
                    }
                    else if (i == MENU_TUTORIAL)
                    {
                        Push(new form.SubForm(TYPE_MANUAL));
                    }
                    else if (i == 19)
                    {
                        if (bririlin.common.cfg.Config.TRIAL_VERSION)
                        {
                            return Push(MakeTalkForm(-1, "ハイスコアは<br>正式版でご利用頂けます!!", null));
                        }
                        else
                        {
                            Push(new form.RankForm());
                        }
                    }
                    else if (i == MENU_EXIT)
                    {
                        {
                            // When the SDK flag is set, quitting goes to
                            // TalkingDataGA.DoSDKCallQuit and the frame returns at once. Otherwise
                            // a yes/no dialog is kept in dialog_ so that its answer is read by the
                            // block above on a later frame.
                            if (global::GameDefines.B_NeedCallSDKQuit)
                            {
                                global::TalkingDataGA.DoSDKCallQuit();
                                return true;
                            }
                            dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
                            return Push(dialog_);
                        }
                    }
                    return apdat_.RemoveAllMenuForms();
                }
                // Soft label 19 opens GameDefines.URL_SITE, which is a different constant from the
                // AppData.SITE_URL used by the dialog path above.
                if (apdat_.IsPushSoftLabel(19))
                {
                    bririlin.unity.ui.Canvas.OpenBrowser(global::GameDefines.URL_SITE);
                    return true;
                }
            }
            else if (type_ == TYPE_SAVE_MENU)
            {
                // This dialog only appears for new game or delete. Answering 0 pops the form, with
                // result_ still 1 or 2 from the choice that opened the dialog. Any other answer
                // clears the dialog and keeps the menu open.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        return Pop();
                    }
                    dialog_ = null;
                }
                int[] ret = FrameMenu();
                if (ret != null)
                {
                    int i = ret[0];
                    int val = ret[1];
                    // Continue sets result_ to 0 and pops straight away. New game and delete set
                    // result_ to 1 or 2 first and then ask for confirmation.
                    if (i == MENU_CONTINUE)
                    {
                        result_ = 0;
                        return Pop();
                    }
                    else if (i == MENU_NEWGAME)
                    {
                        result_ = 1;
                        dialog_ = MakeDialog(LT("今のセーブデータに<br>上書きされます"), BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                    else if (i == MENU_DELETE)
                    {
                        result_ = 2;
                        dialog_ = MakeDialog(LT("今のセーブデータは<br>消えてしまいます"), BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                }
            }
            else if (type_ == TYPE_TALK)
            {
                // The text layout is advanced on every frame, so text keeps appearing whether or
                // not a key is pressed.
                textLay_.Frame();
                // *-*-*-* トーク
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // A confirm press while text is still appearing calls Flush instead of
                    // advancing. A press therefore moves to the next page only after IsEnd reports
                    // the current page finished.
                    if (textLay_.IsEnd())
                    {
                        textIdx_++;
                        if (textIdx_ < textAry_.Length)
                        {
                            textLay_.SetText(textAry_[textIdx_]);
                        }
                        else
                        {
                            // When the pages run out, nextIndex_ of -1 ends the talk. Any other
                            // value loads AppData.talks_[nextIndex_] as the next block.
                            if (nextIndex_ == -1)
                            {
                                return Pop();
                            }
                            // a\tb\tc...
                            string talk = main.AppData.talks_[nextIndex_];
                            if (talkArg_ != null)
                            {
                                talk = bririlin.unity.util.StringUtil.Replace(talk, talkArg_);
                            }
                            // Fields are split on tabs. Field 1 is the next index and fields from
                            // 2 onward are the pages, while field 0 is not read. For example,
                            // "x\t5\tA\tB" gives nextIndex_ = 5 and pages {"A", "B"}. Each entry
                            // needs at least three fields so that textAry_[0] exists.
                            string[] atalk = bririlin.unity.util.StringUtil.Split(talk, "\t");
                            nextIndex_ = java.lang.JInteger.ParseInt(atalk[1]);
                            textAry_ = new string[atalk.Length - 2];
                            java.lang.JSystem.Arraycopy(atalk, 2, textAry_, 0, atalk.Length - 2);
                            textIdx_ = 0;
                            textLay_.SetText(textAry_[textIdx_]);
                        }
                    }
                    else
                    {
                        textLay_.Flush();
                    }
                }
                surface.GameView.AddTouch(2);
            }
            else if (type_ == TYPE_EVENT)
            {
                // *-*-*-* OP
                page_ = 0;
                // page_ is set to 0 at the top of every frame, so e is always eventIds_[0] when
                // the sound and mini-character steps run.
                int e = eventIds_[page_];
                // The sound timeline runs as follows. Frame 0 lowers the BGM and plays SE 7. Frame
                // 3 plays SE 7 when e is 0 and SE 0 otherwise. Frame 60 restores the BGM volume.
                if (frame_ == 0)
                {
                    apdat_.PriPlaySe_downBgmVolume(7);
                }
                if (frame_ == 3)
                {
                    if (e == 0)
                    {
                        apdat_.PlaySe(7);
                    }
                    else
                    {
                        apdat_.PlaySe(0);
                    }
                }
                if (frame_ == 60)
                {
                    apdat_.SetBgmVolume();
                }
                frame_++;
                // The four mini characters are animated only when the event id is 0.
                if (e == 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Update_miniC(i);
                    }
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // A confirm press before frame 60 jumps the timer to 60. Because frame_ was
                    // already incremented, the next frame matches frame_ == 60 and restores the
                    // volume. A press at or after 60 moves on one page.
                    if (frame_ < 60)
                    {
                        frame_ = 60;
                    }
                    else if (frame_ >= 60)
                    {
                        page_++;
                        if (page_ < eventIds_.Length)
                        {
                            // If SetEvent throws, the error is logged when Config.PRINT is set and
                            // the form pops instead of showing the page.
                            try
                            {
                                SetEvent(page_);
                            }
                            catch (System.Exception ex)
                            {
                                if (bririlin.common.cfg.Config.PRINT)
                                {
                                    bririlin.unity.util.Log.Info(ex);
                                }
                                return Pop();
                            }
                        }
                        else
                        {
                            return Pop();
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    // Leaving by soft label 3 restores the BGM volume itself, because the frame-60
                    // step may not have run yet.
                    apdat_.SetBgmVolume();
                    fm.Pop();
                }
                surface.GameView.AddTouch(2);
            }
            else if (type_ == TYPE_CONFIG)
            {
                // frame_ cycles from 0 to 19 on this screen.
                frame_ = (frame_ + 1) % 20;
                // *-*-*-* CONFIG
                if (canvas_.CheckKeyRepeat(131072))
                {
                    // Outside ja-JP and en-US, landing on CONFIG_CURRENCY takes one more step in
                    // the same direction. For example, moving back from CONFIG_CURRENCY + 1 lands
                    // on CONFIG_CURRENCY - 1. The skip is not wrapped by the modulo.
                    select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
                    // 海外版 通貨設定は消しておく
                    if (bririlin.unity.util.Language.GetLanguageCode() != "ja-JP" && bririlin.unity.util.Language.GetLanguageCode() != "en-US")
                    {
                        if (select_ == CONFIG_CURRENCY)
                        {
                            select_--;
                        }
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1) % CONFIG_NAMES.Length;
                    // 海外版 通貨設定は消しておく
                    if (bririlin.unity.util.Language.GetLanguageCode() != "ja-JP" && bririlin.unity.util.Language.GetLanguageCode() != "en-US")
                    {
                        if (select_ == CONFIG_CURRENCY)
                        {
                            select_++;
                        }
                    }
                }
                // The stored value is mapped to a display value. Reversed items swap 0 and 1, and
                // orientation maps a stored -1 to 0 and any other stored value to 1.
                int val = GetTouchValue(CONFIG_VALUES[select_], 0);
                if (CONFIG_VALUE_REVERSE[select_])
                {
                    val = (val + 1) % 2;
                }
                if (select_ == CONFIG_ORIENTATION)
                {
                    if (val == -1)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = 1;
                    }
                }
                int val_old = val;
                // The speed item can be changed only while sysSave_.ints[11] is non-zero. Every
                // other item is always editable.
                if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[11] != 0)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // Display values wrap within CONFIG_VALUE_MAX for the item. For example,
                        // with a maximum of 3, lowering 0 gives (0 - 1 + 3) % 3 = 2.
                        val = (val - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        val = (val + 1) % CONFIG_VALUE_MAX[select_];
                    }
                }
                // A changed value is mapped back before it is stored. Reversed items swap 0 and 1
                // again, and orientation 0 is stored as -1 while 1 is stored as the app's current
                // GetOrientation().
                if (val_old != val)
                {
                    if (CONFIG_VALUE_REVERSE[select_])
                    {
                        val = (val + 1) % 2;
                    }
                    if (select_ == CONFIG_ORIENTATION)
                    {
                        if (val == 0)
                        {
                            val = -1;
                        }
                        else
                        {
                            val = app_.GetOrientation();
                        }
                    }
                    SetTouchValue(CONFIG_VALUES[select_], val);
                }
                if (apdat_.IsPushSoftLabel(3))
                {
                    {
                        // Closing with soft label 3 saves the system settings. A save error is
                        // only logged when Config.PRINT is set, and the form pops whether or not
                        // the save succeeded.
                        try
                        {
                            apdat_.SaveSystem();
                        }
                        catch (System.Exception ex)
                        {
                            if (bririlin.common.cfg.Config.PRINT)
                            {
                                bririlin.unity.util.Log.Info(ex);
                            }
                        }
                        return Pop();
                    }
                }
            }
            else if (type_ == TYPE_MANUAL)
            {
                // frame2_ cycles within MANUAL_TIME, and manual_bus_px moves 21 per frame. When it
                // passes MANUAL_DIS, it is pulled back by MANUAL_DIS and frame2_ restarts at 0.
                frame_ = (frame_ + 1) % int.MaxValue;
                frame2_ = (frame2_ + 1) % MANUAL_TIME;
                manual_bus_px = manual_bus_px + 21;
                if (manual_bus_px > MANUAL_DIS)
                {
                    frame2_ = 0;
                    manual_bus_px = manual_bus_px - MANUAL_DIS;
                }
                // *-*-*-* MANUAL
                int page = page_;
                // Confirm or key 262144 moves to the next manual page, and key 65536 moves to the
                // previous one, both wrapping over manualTexts_. The text is reset and flushed
                // only when the page actually changed.
                if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % apdat_.manualTexts_.Length;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + apdat_.manualTexts_.Length) % apdat_.manualTexts_.Length;
                }
                if (page != page_)
                {
                    textLay_.SetText(apdat_.manualTexts_[page_]);
                    textLay_.Flush();
                }
                if (apdat_.IsPushSoftLabel(3))
                {
                    return Pop();
                }
            }
            else if (type_ == TYPE_SAVE)
            {
                // The save runs as a three-state sequence. State 0 only moves to 1, so the save
                // itself happens no earlier than the next frame. State 1 saves once. State 2 waits
                // to be closed.
                if (saveState_ == 0)
                {
                    // *-*-*-* GAME SAVE
                    saveState_ = 1;
                }
                else if (saveState_ == 1)
                {
                    try
                    {
                        // Two SaveGame calls are made, the second with true. If either throws,
                        // text_ is set to the failure text instead of the success text, and the
                        // state still moves to 2.
                        apdat_.SaveGame();
                        apdat_.SaveGame(true);
                        text_ = "ゲームセーブ完了";
                    }
                    catch (System.Exception ex)
                    {
                        if (bririlin.common.cfg.Config.PRINT)
                        {
                            bririlin.unity.util.Log.Info(ex);
                        }
                        text_ = "セーブに失敗しました";
                    }
                    saveState_ = 2;
                }
                else if (saveState_ == 2)
                {
                    // In state 2, the form is closed by soft label 3 or by key 1048576, both
                    // passed to IsPushSoftLabel.
                    if (apdat_.IsPushSoftLabel(3, 1048576))
                    {
                        return Pop();
                    }
                }
            }
            else if (type_ == TYPE_NEWS)
            {
                frame_ = (frame_ + 1) % 20;
                // Pages wrap over pagesNum_ in both directions. Adding pagesNum_ on the forward
                // step does not change the result.
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + pagesNum_) % pagesNum_;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1 + pagesNum_) % pagesNum_;
                }
                // Unlike the arrow keys, a confirm press does not wrap. Pressing on the last page
                // makes page_ equal pagesNum_, and the form pops.
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    page_++;
                    if (page_ >= pagesNum_)
                    {
                        return Pop();
                    }
                }
                if (apdat_.IsPushSoftLabel(3))
                {
                    return Pop();
                }
            }
            else if (type_ == TYPE_WAIT)
            {
                // *-*-*-* POLICY WAIT
                value1_--;
                // value1_ counts down the frames left to wait. For example, a starting value of 1
                // pops the form on its first counted frame.
                if (value1_ <= 0)
                {
                    return Pop();
                }
            }
            else if (type_ == TYPE_CLEARPOINT)
            {
                Update_clearPoint();
            }
            else if (type_ == TYPE_BUILD)
            {
                // All forms are drawn every frame. Input is handled only once frame_ has reached
                // 3.
                formMan_.DrawAllForms();
                int LIST = 3;
                if (frame_ >= LIST)
                {
                    // The row range is at least 0 to 4, even for shorter lists. With three
                    // entries, for example, SCROLL_MAX is 4, so select_ can rest on rows 3 and 4,
                    // and the confirm check below ignores those rows.
                    int SCROLL_MAX = 4;
                    if (buildList_[buildCategory_].Length - 1 > SCROLL_MAX)
                    {
                        SCROLL_MAX = buildList_[buildCategory_].Length - 1;
                    }
                    int plus_cal = 0;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_--;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_++;
                    }
                    // Moving past either end wraps. Going up from row 0 selects SCROLL_MAX, with
                    // scrollValue_ set to 0 and then corrected by the window step below. Going
                    // down past SCROLL_MAX returns to row 0 at the top.
                    if (select_ == -1)
                    {
                        select_ = SCROLL_MAX;
                        scrollValue_ = select_ % SCROLL_MAX;
                    }
                    else if (select_ == SCROLL_MAX + 1)
                    {
                        select_ = 0;
                        scrollValue_ = 0;
                    }
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        plus_cal = -1;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        plus_cal = 1;
                    }
                    if (plus_cal != 0)
                    {
                        // The category cycles over three lists. Adding 3 keeps the value
                        // non-negative, so (0 - 1 + 3) % 3 = 2. A change resets the scroll and the
                        // selection, and the first visit to category 2 shows talk 65.
                        buildCategory_ = (buildCategory_ + plus_cal + 3) % 3;
                        scrollMaximum_ = buildList_[buildCategory_].Length - 1;
                        scrollValue_ = 0;
                        select_ = 0;
                        if (buildCategory_ == 2)
                        {
                            if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct, 65536))
                            {
                                p_data.flg_eventAct = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct, 65536);
                                Push(MakeTalkForm(65));
                            }
                        }
                    }
                    // This keeps select_ inside a five-row window. For example, with select_ = 7
                    // and scrollValue_ = 2, since 7 ≥ 2 + 5, scrollValue_ becomes 7 - 4 = 3.
                    int SCROLL = 5;
                    int now = select_;
                    if (now >= scrollValue_ + SCROLL)
                    {
                        scrollValue_ = now - (SCROLL - 1);
                    }
                    if (now < scrollValue_)
                    {
                        scrollValue_ = now;
                    }
                    if (canvas_.CheckKeyPulse(1048576) && select_ < buildList_[buildCategory_].Length)
                    {
                        int[] cvals = buildList_[buildCategory_][select_];
                        // The first value of an entry marks special actions. -1 is demolition and
                        // -2 is relocation. Any other entry is a build, and its second value
                        // indexes chipModels_K_.
                        if (cvals[0] == -1)
                        {
                            // 解体
                            if (apdat_.frmTest_.DestructMode())
                            {
                                return formMan_.ChangeCurrentForm(apdat_.frmTest_,false);
                            }
                        }
                        else if (cvals[0] == -2)
                        {
                            // Relocation costs a fixed 50, which is checked against
                            // apdat_.save_.lngs[0] before TenantMoveMode is tried. Its first-use
                            // talk 126 is guarded by bit 16777216 of flg_eventAct2.
                            int MOVE_COST = 50;
                            if (MOVE_COST > apdat_.save_.lngs[0])
                            {
                                return Push(MakeDialog("資金が足りません"));
                            }
                            // 移転
                            if (apdat_.frmTest_.TenantMoveMode())
                            {
                                formMan_.ChangeCurrentForm(apdat_.frmTest_,false);
                                if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct2, 16777216))
                                {
                                    p_data.flg_eventAct2 = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct2, 16777216);
                                    SubForm sub = MakeTalkForm(126);
                                    apdat_.frmTest_.Push(sub);
                                }
                            }
                        }
                        else
                        {
                            data_kasa.ChipModel model = apdat_.chipModels_K_[cvals[1]];
                            int cost = model.build_cost_;
                            // A build is refused only when its cost is positive and greater than
                            // apdat_.save_.lngs[0]. Models that cost zero or less always pass this
                            // check.
                            if (cost > 0 && cost > apdat_.save_.lngs[0])
                            {
                                return Push(MakeDialog("資金が足りません"));
                            }
                            // When BuildMode accepts the model, frmTest_ gets the model's put rect
                            // and a zeroed effect wait and becomes the current form. The camera is
                            // then switched to mode 5 with no scope object.
                            if (apdat_.frmTest_.BuildMode(cvals[1]))
                            {
                                apdat_.frmTest_.SetPutTenantRect(model.id_);
                                apdat_.frmTest_.buildEffectWait_ = 0;
                                formMan_.ChangeCurrentForm(apdat_.frmTest_,false);
                                {
                                    game_kasa.Camera camera = game_kasa.Camera.GetInstance();
                                    camera.camera_mode = 5;
                                    camera.scope_obj = null;
                                    // One-time talks depend on the model. Category 0 kind 5 shows
                                    // talk 52, guarded by bit 16. Category 0 with type 2 or 3
                                    // shows talk 51, guarded by bit 8. Category 2 shows talk 53,
                                    // guarded by bit 32. Each talk is pushed onto frmTest_.
                                    if (model.category_ == 0 && model.kind_ == 5)
                                    {
                                        if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct, 16))
                                        {
                                            p_data.flg_eventAct = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct, 16);
                                            apdat_.frmTest_.Push(MakeTalkForm(52));
                                        }
                                    }
                                    else
                                    {
                                        if (model.category_ == 0)
                                        {
                                            if (model.type_ == 2 || model.type_ == 3)
                                            {
                                                if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct, 8))
                                                {
                                                    p_data.flg_eventAct = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct, 8);
                                                    apdat_.frmTest_.Push(MakeTalkForm(51));
                                                }
                                            }
                                        }
                                        if (model.category_ == 2)
                                        {
                                            if (!bririlin.unity.util.BitUtil.Check(p_data.flg_eventAct, 32))
                                            {
                                                p_data.flg_eventAct = bririlin.unity.util.BitUtil.On(p_data.flg_eventAct, 32);
                                                apdat_.frmTest_.Push(MakeTalkForm(53));
                                            }
                                        }
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
                if (apdat_.IsPushSoftLabel(3))
                {
                    return Pop();
                }
                // Soft label 52 opens the info form only for a real list entry whose model has
                // type_ 0. Demolition and relocation rows are skipped.
                if (apdat_.IsPushSoftLabel(52))
                {
                    // 説明
                    if (select_ < buildList_[buildCategory_].Length)
                    {
                        int[] cvals = buildList_[buildCategory_][select_];
                        if (cvals[0] != -1 && cvals[0] != -2)
                        {
                            data_kasa.ChipModel cm = apdat_.chipModels_K_[cvals[1]];
                            if (cm.type_ == 0)
                            {
                                return Push(new form.SubForm(TYPE_TENANT_INFO_BUILD, cm.id_));
                            }
                        }
                    }
                }
            }
            else if (type_ == TYPE_BUILD_INFO)
            {
                // This type does no per-frame work and keeps the form open.
                return true;
            }
            else if (type_ == TYPE_DESTRUCT)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                // *-*-*-* 最初からスタート
                if (canvas_.CheckKeyRepeat(262144))
                {
                    // With two options, both keys toggle select_ between 0 and 1 through 1 -
                    // select_.
                    select_ = 1 - select_;
                }
                else if (canvas_.CheckKeyRepeat(65536))
                {
                    select_ = 1 - select_;
                }
                else if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // On confirm, the choice is stored in result_ before the pop. Soft label 3
                    // pops without setting it.
                    result_ = select_;
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_DEPART_INFO)
            {
                int prevPage = page_;
                frame_++;
                // Keys 131072 and 524288 cycle page_ over three pages and reset select_ to 0.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    page_ = (page_ - 1 + 3) % 3;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    page_ = (page_ + 1) % 3;
                }
                if (canvas_.CheckKeyRepeat(131072) || canvas_.CheckKeyRepeat(524288))
                {
                    select_ = 0;
                }
                // On page 2 only, value1_ steps through 0 to 11. Wrapping at either end flips
                // select_ between 0 and 1. For example, value1_ = 11 stepped forward becomes 0 and
                // changes select_ from 0 to 1.
                if (canvas_.CheckKeyRepeat(65536) && page_ == 2)
                {
                    value1_--;
                    if (value1_ < 0)
                    {
                        value1_ = 11;
                        select_ = (select_ + 1) % 2;
                    }
                }
                if (canvas_.CheckKeyRepeat(262144) && page_ == 2)
                {
                    value1_++;
                    if (value1_ > 11)
                    {
                        value1_ = 0;
                        select_ = (select_ - 1 + 2) % 2;
                    }
                }
                if (apdat_.IsPushSoftLabel(49))
                {
                    select_ = (select_ + 1) % 2;
                }
                // The soft labels are rebuilt only on a page change. Page 2 gets the
                // soft label 49, and the others get the pair stored for this type.
                if (prevPage != page_)
                {
                    if (page_ == 2)
                    {
                        SetSoftLabel(main.AppData.softLabels_[49], GetRightSoftLabel(), null, null);
                    }
                    else
                    {
                        int before0 = softLabels_[type_][0];
                        int before1 = softLabels_[type_][1];
                        SetSoftLabel(main.AppData.softLabels_[before0], main.AppData.softLabels_[before1], null, null);
                    }
                }
                // Confirm and soft label 3 both just pop this form.
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_DEPART_POLICY || type_ == TYPE_DEPART_POLICY_RANKUP)
            {
                // Both policy types do no per-frame work and keep the form open.
                return true;
            }
            else if (type_ == TYPE_DEPART_POLICY_EVENT_T)
            {
                // The sound steps are lowering the BGM at frame 0, playing SE 1 at frame 3 and
                // restoring the volume at frame 40. The four mini characters animate on every
                // frame.
                if (frame_ == 0)
                {
                    apdat_.PriPlaySe_downBgmVolume(1);
                }
                if (frame_ == 3)
                {
                    apdat_.PlaySe(1);
                }
                if (frame_ == 40)
                {
                    apdat_.SetBgmVolume();
                }
                frame_++;
                for (int i = 0; i < 4; i++)
                {
                    Update_miniC(i);
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // The first confirm before frame 40 jumps to 40. A later press marks the model
                    // at chipModels_K_[value1_] as discovered and then pops.
                    if (frame_ < 40)
                    {
                        frame_ = 40;
                    }
                    else if (frame_ >= 40)
                    {
                        p_data.DiscoverTenant(apdat_.chipModels_K_[value1_]);
                        fm.Pop();
                    }
                }
            }
            else if (type_ == TYPE_DEPART_POLICY_CHANGE)
            {
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_SPFLOOR_DICTIONARY || type_ == TYPE_SPFLOOR_DICTIONARY_TBUY)
            {
                // *-**-* 店舗図鑑
                frame_ = (frame_ + 1) % int.MaxValue;
                // The plain dictionary pages through spFloor_v when the list is not empty. The
                // TBUY variant, or an empty list, fixes page_ to the entry whose id_ equals
                // value1_, and to 0 when none matches.
                if (type_ == TYPE_SPFLOOR_DICTIONARY && spFloor_v.Size() > 0)
                {
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        page_ = (page_ + 1) % spFloor_v.Size();
                    }
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        page_ = (page_ - 1 + spFloor_v.Size()) % spFloor_v.Size();
                    }
                }
                else
                {
                    int target = 0;
                    for (int i = 0; i < spFloor_v.Size(); i++)
                    {
                        data_kasa.SpFloor sp = (data_kasa.SpFloor)spFloor_v.ElementAt(i);
                        if (sp.id_ == value1_)
                        {
                            target = i;
                            break;
                        }
                    }
                    page_ = target;
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_TENANT_INFO)
            {
                // *-**-* 入居情報
                int prevPage = page_;
                frame_++;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    page_ = (page_ - 1 + 3) % 3;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    page_ = (page_ + 1) % 3;
                }
                if (canvas_.CheckKeyRepeat(131072) || canvas_.CheckKeyRepeat(524288))
                {
                    select_ = 0;
                }
                // Unlike the department info screen, value1_ changes here on every page. Its wraps
                // cycle select_ over three values, for example 0 → 1 → 2 → 0 when going backward
                // past 0.
                if (canvas_.CheckKeyRepeat(65536))
                {
                    value1_--;
                    if (value1_ < 0)
                    {
                        value1_ = 11;
                        select_ = (select_ + 1) % 3;
                    }
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    value1_++;
                    if (value1_ > 11)
                    {
                        value1_ = 0;
                        select_ = (select_ - 1 + 3) % 3;
                    }
                }
                if (apdat_.IsPushSoftLabel(49))
                {
                    select_ = (select_ + 1) % 3;
                }
                if (prevPage != page_)
                {
                    if (page_ == 2)
                    {
                        SetSoftLabel(main.AppData.softLabels_[49], GetRightSoftLabel(), null, null);
                    }
                    else
                    {
                        int before0 = softLabels_[type_][0];
                        int before1 = softLabels_[type_][1];
                        SetSoftLabel(main.AppData.softLabels_[before0], main.AppData.softLabels_[before1], null, null);
                    }
                }
                // Confirm opens the equip form on pages 0 and 1, unless the tenant has no service
                // slots, in which case it shows a dialog. On page 2, confirm does nothing.
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (page_ != 2)
                    {
                        if (tenant.tenantData.num_serviceEquip == 0)
                        {
                            SubForm sub = MakeDialog("装備できません");
                            return Push(sub);
                        }
                        // 装備
                        SubForm push = new form.SubForm(TYPE_SKILL_EQUIP);
                        return Push(push);
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_TENANT_INFO_2)
            {
                // *-**-* 入居情報ページ
                int LINE_NUM = 2;
                int ITEM_IN_LINE = 6;
                // The page count is the number of rows of six bonuses, rounded up, plus two more
                // pages. For example, 13 bonuses give (12 / 6) + 1 = 3 rows and five pages,
                // numbered 0 to 4. An empty list gives (-1 / 6) + 1 = 1 row, because integer
                // division truncates toward zero.
                int per_line = (tBonusInfo_v.Size() - 1) / ITEM_IN_LINE + 1;
                int line_ = per_line + LINE_NUM;
                int prevPage = page_;
                frame_++;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    page_ = (page_ - 1 + line_) % line_;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    page_ = (page_ + 1) % line_;
                }
                if (canvas_.CheckKeyRepeat(131072) || canvas_.CheckKeyRepeat(524288))
                {
                    select_ = 0;
                }
                // value1_ is adjusted only on the last page. Its wraps flip select_ between 0 and
                // 1, as on the department info screen.
                if (canvas_.CheckKeyRepeat(65536) && page_ == line_ - 1)
                {
                    value1_--;
                    if (value1_ < 0)
                    {
                        value1_ = 11;
                        select_ = (select_ + 1) % 2;
                    }
                }
                if (canvas_.CheckKeyRepeat(262144) && page_ == line_ - 1)
                {
                    value1_++;
                    if (value1_ > 11)
                    {
                        value1_ = 0;
                        select_ = (select_ - 1 + 2) % 2;
                    }
                }
                if (apdat_.IsPushSoftLabel(49))
                {
                    select_ = (select_ + 1) % 2;
                }
                // The soft labels are swapped only when the page changes. Entering the last page
                // shows soft label 49, and leaving it restores this type's own
                // label pair.
                if (prevPage != page_)
                {
                    if (page_ == line_ - 1)
                    {
                        SetSoftLabel(main.AppData.softLabels_[49], GetRightSoftLabel(), null, null);
                    }
                    else
                    {
                        int before0 = softLabels_[type_][0];
                        int before1 = softLabels_[type_][1];
                        SetSoftLabel(main.AppData.softLabels_[before0], main.AppData.softLabels_[before1], null, null);
                    }
                }
                // Only page 0 reacts to confirm. It opens the service on/off form, or shows a
                // dialog when the tenant has no service slots.
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (page_ == 0)
                    {
                        if (tenant.tenantData.num_serviceEquip == 0)
                        {
                            SubForm sub = MakeDialog("サービスを導入できません");
                            return Push(sub);
                        }
                        // 装備
                        SubForm push = new form.SubForm(TYPE_SERVICE_ONOFF);
                        return Push(push);
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_TENANT_INFO_BUILD)
            {
                // *-*-*-* BUILD
                frame_++;
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_TENANT_ALL)
            {
                // *-**-* 入居者一覧(全部表示)
                frame_ = (frame_ + 1) % int.MaxValue;
                // The list shows eight rows. SCROLL_MAX is at least 7 and otherwise the last
                // tenant index. Keys 65536 and 262144 cycle page_ over seven pages.
                int LIST = 8;
                int SCROLL_MAX = LIST - 1;
                if (tenant_v.Size() - 1 > SCROLL_MAX)
                {
                    SCROLL_MAX = tenant_v.Size() - 1;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_--;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_++;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + 7) % 7;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % 7;
                }
                // Going up from row 0 makes scrollValue_ -1 % SCROLL_MAX, which is -1 in C#, and
                // select_ becomes SCROLL_MAX. The window step then sets scrollValue_ to SCROLL_MAX
                // - 7. For example, with SCROLL_MAX = 7 this gives 0.
                if (select_ == -1)
                {
                    scrollValue_ = select_ % SCROLL_MAX;
                    select_ = SCROLL_MAX;
                }
                else if (select_ == SCROLL_MAX + 1)
                {
                    scrollValue_ = 0;
                    select_ = 0;
                }
                int SCROLL = LIST;
                int now = select_;
                if (now >= scrollValue_ + SCROLL)
                {
                    scrollValue_ = now - (SCROLL - 1);
                }
                if (now < scrollValue_)
                {
                    scrollValue_ = now;
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (select_ < tenant_v.Size())
                    {
                        // The camera is focused on the tenant's screen position, moved right by 16
                        // times size_yoko[0] and down by 32. The list then pops.
                        data_kasa.TenantData td = (data_kasa.TenantData)tenant_v.ElementAt(select_);
                        game_kasa.Vector3D pos = game_kasa.Map.GetInstance().GetScreenPosFromAdress(td.parent.house_number, td.parent.floor, update_tmp1);
                        pos.x = pos.x + 16 * td.parent.size_yoko[0];
                        pos.y += 32f;
                        game_kasa.Camera.GetInstance().SetAutoFocusMode(pos);
                        fm.Pop();
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_TENANT_INCOME)
            {
                // *-**-* 家賃情報
                frame_ = (frame_ + 1) % int.MaxValue;
                if (canvas_.CheckKeyRepeat(65536))
                {
                    // The rent screen has two pages, and both keys wrap between them.
                    page_ = (page_ - 1 + 2) % 2;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % 2;
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_TENANT_LVUP)
            {
                // *-**-* 入居LvUP
                data_kasa.TenantData td = tenant.tenantData;
                // The sound plays at frames 0 and 3. The volume comes back when tempAnime_cnt
                // equals equipChange_animeTime[4]. The jump object moves only while the counter is
                // between animeTime[0] and animeTime[1].
                if (frame_ == 0)
                {
                    apdat_.PriPlaySe_downBgmVolume(1);
                }
                if (frame_ == 3)
                {
                    apdat_.PlaySe(1);
                }
                if (tempAnime_cnt == equipChange_animeTime[4])
                {
                    apdat_.SetBgmVolume();
                }
                frame_++;
                tempAnime_cnt = (tempAnime_cnt + 1) % int.MaxValue;
                if (tempAnime_cnt < equipChange_animeTime[0])
                {
                    // 初期停止
                }
                else if (tempAnime_cnt < equipChange_animeTime[1])
                {
                    // フレームに沿って動かす
                    tempAnime_jampObj.Update();
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // The first confirm jumps the counter to animeTime[4]. Because the check above
                    // runs before the increment, the next frame still sees the exact value and
                    // restores the volume. A second press pops and opens the bonus form when bonus
                    // points remain in tenant_bonusParam[5].
                    if (tempAnime_cnt < equipChange_animeTime[4])
                    {
                        tempAnime_cnt = equipChange_animeTime[4];
                    }
                    else
                    {
                        fm.Pop();
                        if (td.tenant_bonusParam[5] > 0)
                        {
                            form.SubForm sub = new form.SubForm(TYPE_TENANT_BONUS, temp_model.id_);
                            return Push(sub);
                        }
                    }
                }
            }
            else if (type_ == TYPE_TENANT_BONUS)
            {
                // *-**-* 入居LvUPボーナス
                frame_ = (frame_ + 1) % int.MaxValue;
                data_kasa.TenantData td = tenant.tenantData;
                // When the leftover-points dialog is answered with 0, the allocation is committed
                // and the form closes. Any other answer discards the dialog and allocation
                // continues.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        // Slots 0, 1 and 4 are added to the tenant's bonuses. Slot 5, the unspent
                        // pool, replaces the stored pool rather than being added to it.
                        td.tenant_bonusParam[0] += temp_paramArray[0];
                        td.tenant_bonusParam[1] += temp_paramArray[1];
                        td.tenant_bonusParam[4] += temp_paramArray[4];
                        td.tenant_bonusParam[5] = temp_paramArray[5];
                        // すべてのテナント情報を再計算
                        for (int i = 0; i < p_data.tenantData_v.Size(); i++)
                        {
                            data_kasa.TenantData td2 = (data_kasa.TenantData)p_data.tenantData_v.ElementAt(i);
                            if (td2.parent.chip_tenant.id_ != temp_model.id_)
                            {
                                continue;
                            }
                            td2.SetParamData();
                        }
                        dialog_ = null;
                        return Pop();
                    }
                    dialog_ = null;
                }
                int[] params_temp = GetTenantParamLv(td, td.tenant_lv);
                // The rows are the bonus stats from TBONUS_ELEMENT_ID plus one final confirm row,
                // and the arrow keys act only on stat rows.
                int line_ = TBONUS_ELEMENT_ID.Length + 1;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_ = (select_ - 1 + line_) % line_;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1) % line_;
                }
                // Lowering a stat moves one point from that stat back to pool slot 5. It never
                // takes the stat below its allocated 0.
                if (canvas_.CheckKeyRepeat(65536) && select_ != line_ - 1)
                {
                    int pos_ = TBONUS_ELEMENT_ID[select_];
                    if (temp_paramArray[pos_] > 0)
                    {
                        temp_paramArray[pos_]--;
                        temp_paramArray[5]++;
                    }
                }
                if (canvas_.CheckKeyRepeat(262144) && select_ != line_ - 1)
                {
                    int pos_ = TBONUS_ELEMENT_ID[select_];
                    // Raising a stat spends one pool point, and only while the level-based value
                    // plus the allocation stays below 999. For example, a base of 998 with 0
                    // allocated can take exactly one point.
                    if (temp_paramArray[5] > 0 && params_temp[pos_] + temp_paramArray[pos_] < 999)
                    {
                        temp_paramArray[pos_]++;
                        temp_paramArray[5]--;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // Confirm on a stat row only moves the cursor to the confirm row. Confirm on
                    // the confirm row commits, or first asks when points are left unspent.
                    if (select_ != line_ - 1)
                    {
                        select_ = line_ - 1;
                    }
                    else
                    {
                        if (temp_paramArray[5] > 0)
                        {
                            dialog_ = MakeDialog("ﾎﾞｰﾅｽﾎﾟｲﾝﾄがまだありますが\nよろしいですか",
                                BUTTONSTR_HAI_IIE);
                            return Push(dialog_);
                        }
                        td.tenant_bonusParam[0] += temp_paramArray[0];
                        td.tenant_bonusParam[1] += temp_paramArray[1];
                        td.tenant_bonusParam[4] += temp_paramArray[4];
                        td.tenant_bonusParam[5] = temp_paramArray[5];
                        // すべてのテナント情報を再計算
                        for (int i = 0; i < p_data.tenantData_v.Size(); i++)
                        {
                            data_kasa.TenantData td2 = (data_kasa.TenantData)p_data.tenantData_v.ElementAt(i);
                            if (td2.parent.chip_tenant.id_ != temp_model.id_)
                            {
                                continue;
                            }
                            td2.SetParamData();
                        }
                        return Pop();
                    }
                }
            }
            else if (type_ == TYPE_SKILL_ALL)
            {
                // *-**-* サービス一覧
                int LIST = 6;
                // The list shows six rows, and SCROLL_MAX is at least 5 and otherwise the last
                // service index.
                int SCROLL_MAX = LIST - 1;
                if (service_v.Size() - 1 > SCROLL_MAX)
                {
                    SCROLL_MAX = service_v.Size() - 1;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_--;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_++;
                }
                // Key 262144 pages forward by six rows, and the loop pulls select_ and
                // scrollValue_ back together until the window fits. For example, with 20 services,
                // max2 = 14, so select_ 12 and scroll 10 become 18 and 16, then 16 and 14.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    int max2 = SCROLL_MAX - (LIST - 1);
                    select_ = select_ + LIST;
                    scrollValue_ = scrollValue_ + LIST;
                    while (scrollValue_ > max2)
                    {
                        select_--;
                        scrollValue_--;
                    }
                }
                // Key 65536 pages back by six in the same way. For example, select_ 3 and scroll 2
                // become -3 and -4, and are then raised together to 1 and 0.
                if (canvas_.CheckKeyRepeat(65536))
                {
                    select_ = select_ - LIST;
                    scrollValue_ = scrollValue_ - LIST;
                    while (scrollValue_ < 0)
                    {
                        select_++;
                        scrollValue_++;
                    }
                }
                if (select_ == -1)
                {
                    select_ = SCROLL_MAX;
                    scrollValue_ = select_ % SCROLL_MAX;
                }
                else if (select_ == SCROLL_MAX + 1)
                {
                    scrollValue_ = 0;
                    select_ = 0;
                }
                int SCROLL = LIST;
                int now = select_;
                if (now >= scrollValue_ + SCROLL)
                {
                    scrollValue_ = now - (SCROLL - 1);
                }
                if (now < scrollValue_)
                {
                    scrollValue_ = now;
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (select_ < service_v.Size())
                    {
                        data_kasa.Service target = (data_kasa.Service)service_v.ElementAt(select_);
                        // Only services with a count above 0 can be chosen. result_ gets the
                        // service id, which the equip form reads through its dialog_. The change
                        // animation form is then pushed with service_change set to that service.
                        if (p_data.item_numHave[target.id_] > 0)
                        {
                            result_ = target.id_;
                            fm.Pop();
                            service_change = target;
                            form.SubForm push = new form.SubForm(TYPE_SKILL_EQUIPCHANGE);
                            Push(push);
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(51))
                {
                    // 説明
                    if (select_ < service_v.Size())
                    {
                        data_kasa.Service target = (data_kasa.Service)service_v.ElementAt(select_);
                        // Soft label 51 shows the service's explain_ text in a dialog pushed
                        // through the form manager.
                        return fm.Push(MakeDialog(target.explain_));
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_SKILL_EQUIP)
            {
                // *-**-* サービス装備
                data_kasa.TenantData td = tenant.tenantData;
                // dialog_ here is the service list opened below. A result other than -1 is a
                // service id. Any service already in the slot goes back to the owned counts, the
                // chosen one is taken from them, and the tenant and department parameters are
                // recalculated.
                if (dialog_ != null)
                {
                    int dialogResult = dialog_.result_;
                    dialog_ = null;
                    if (dialogResult != -1)
                    {
                        int before = td.service_id[select_];
                        if (before != -1)
                        {
                            p_data.item_numHave[before]++;
                        }
                        td.service_id[select_] = -1;
                        p_data.item_numHave[dialogResult]--;
                        td.service_id[select_] = dialogResult;
                        tenant.tenantData.SetParamData();
                        p_data.SetDepartData();
                    }
                }
                // The slots form two columns, 0 to 4 and 5 to 9, and moving up wraps within a
                // column. For example, with 7 slots, going up from 0 lands on min(6, 4) = 4, and
                // going up from 5 passes through 4 and lands on 6.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_--;
                    if (select_ == -1)
                    {
                        select_ = td.num_serviceEquip - 1;
                        if (select_ >= 5)
                        {
                            select_ = 4;
                        }
                    }
                    else if (select_ == 4)
                    {
                        select_ = td.num_serviceEquip - 1;
                    }
                }
                // Moving down also wraps within a column. With 7 slots, going down from 6 reaches
                // 7, which is the slot count, and returns to 5. Going down from 4 reaches 5 and
                // returns to 0. With 3 slots, going down from 2 returns to 0.
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_++;
                    if (select_ == td.num_serviceEquip)
                    {
                        if (select_ - 1 <= 4)
                        {
                            select_ = 0;
                        }
                        else
                        {
                            select_ = 5;
                        }
                    }
                    else if (select_ == 5)
                    {
                        select_ = 0;
                    }
                }
                // Switching columns is possible only with more than five slots. The selection
                // moves by five, modulo 10, and is clamped to the last slot. For example, with 7
                // slots, slot 3 becomes 8 and is clamped to 6.
                if (tenant.tenantData.num_serviceEquip > 5)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        select_ = (select_ - 5 + 10) % 10;
                        if (select_ > tenant.tenantData.num_serviceEquip - 1)
                        {
                            select_ = tenant.tenantData.num_serviceEquip - 1;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        select_ = (select_ + 5) % 10;
                        if (select_ > tenant.tenantData.num_serviceEquip - 1)
                        {
                            select_ = tenant.tenantData.num_serviceEquip - 1;
                        }
                    }
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    // Before the service list opens, the slot's current service, or null for an
                    // empty slot, is stored in serviceSelect_equip. The list is kept in dialog_ so
                    // that its result is applied at the top of this branch on a later frame.
                    int before = td.service_id[select_];
                    if (before == -1)
                    {
                        serviceSelect_equip = null;
                    }
                    else
                    {
                        serviceSelect_equip = apdat_.service[before];
                    }
                    dialog_ = new form.SubForm(TYPE_SKILL_ALL);
                    return Push(dialog_);
                }
                else if (apdat_.IsPushSoftLabel(50))
                {
                    // 外す
                    int before = td.service_id[select_];
                    if (before != -1)
                    {
                        p_data.item_numHave[before]++;
                    }
                    td.service_id[select_] = -1;
                    tenant.tenantData.SetParamData();
                    p_data.SetDepartData();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_SKILL_EQUIPCHANGE)
            {
                // *-**-* 装備交換
                frame_++;
                // The animation uses the same timings as the level-up animation. The first confirm
                // skips to equipChange_animeTime[4], and the next confirm pops.
                tempAnime_cnt = (tempAnime_cnt + 1) % int.MaxValue;
                if (tempAnime_cnt < equipChange_animeTime[0])
                {
                    // 初期停止
                }
                else if (tempAnime_cnt < equipChange_animeTime[1])
                {
                    // フレームに沿って動かす
                    tempAnime_jampObj.Update();
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (tempAnime_cnt < equipChange_animeTime[4])
                    {
                        tempAnime_cnt = equipChange_animeTime[4];
                    }
                    else
                    {
                        Pop();
                    }
                }
            }
            else if (type_ == TYPE_SKILL_BUY_TOP)
            {
                int LIST = 4;
                // Answering 0 to the end-trade dialog pops this form through the form manager. Any
                // other answer clears the dialog.
                if (dialog_ != null)
                {
                    int dialogResult = dialog_.result_;
                    if (dialogResult == 0)
                    {
                        return fm.Pop();
                    }
                    dialog_ = null;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    // The four options wrap. Options 0 to 2 open the buy, sell and secret-buy
                    // forms, and option 3 asks whether to end the trade.
                    select_ = (select_ - 1 + LIST) % LIST;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1) % LIST;
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (select_ == 0)
                    {
                        return Push(new form.SubForm(TYPE_SKILL_BUY));
                    }
                    else if (select_ == 1)
                    {
                        return Push(new form.SubForm(TYPE_SKILL_SELL));
                    }
                    else if (select_ == 2)
                    {
                        return Push(new form.SubForm(TYPE_SKILL_BUY_SECRET));
                    }
                    else if (select_ == 3)
                    {
                        dialog_ = MakeDialog("取引を終了しますか", BUTTONSTR_HAI_IIE);
                        return Push(dialog_);
                    }
                }
            }
            else if (type_ == TYPE_SKILL_BUY)
            {
                // *-**-* サービス買う
                int LIST = 6;
                // Scrolling and paging work the same way as in the service list above, with six
                // visible rows.
                int SCROLL_MAX = LIST - 1;
                if (service_v.Size() - 1 > SCROLL_MAX)
                {
                    SCROLL_MAX = service_v.Size() - 1;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_--;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_++;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    int max2 = SCROLL_MAX - (LIST - 1);
                    select_ = select_ + LIST;
                    scrollValue_ = scrollValue_ + LIST;
                    while (scrollValue_ > max2)
                    {
                        select_--;
                        scrollValue_--;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    select_ = select_ - LIST;
                    scrollValue_ = scrollValue_ - LIST;
                    while (scrollValue_ < 0)
                    {
                        select_++;
                        scrollValue_++;
                    }
                }
                if (select_ == -1)
                {
                    select_ = SCROLL_MAX;
                    scrollValue_ = select_ % SCROLL_MAX;
                }
                else if (select_ == SCROLL_MAX + 1)
                {
                    scrollValue_ = 0;
                    select_ = 0;
                }
                int SCROLL = LIST;
                int now = select_;
                if (now >= scrollValue_ + SCROLL)
                {
                    scrollValue_ = now - (SCROLL - 1);
                }
                if (now < scrollValue_)
                {
                    scrollValue_ = now;
                }
                if (canvas_.CheckKeyPulse(1048576) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (select_ < service_v.Size())
                    {
                        data_kasa.Service target = (data_kasa.Service)service_v.ElementAt(select_);
                        // A purchase needs funds of at least the price, and ownership is capped at
                        // 99. The message is pushed before the count rises, the service is marked
                        // as found, and the price is paid.
                        if (apdat_.save_.lngs[0] >= target.buy_price_)
                        {
                            if (p_data.item_numHave[target.id_] >= 99)
                            {
                                return Push(MakeDialog("それ以上は購入できません"));
                            }
                            string msg = bririlin.unity.util.StringUtil.Replace(LT("<0>を購入しました!"), java.lang.JString.ValueOf((object)target.name_));
                            Push(MakeDialog(msg));
                            // ClampMax keeps the owned count at or below 99. The cost is then paid
                            // and logged in the monthly report under AP_COST_SHOPBUY_OTHER.
                            p_data.item_numHave[target.id_] = main.AppData.ClampMax(p_data.item_numHave[target.id_] + 1, 99);
                            p_data.item_numFind[target.id_] = true;
                            apdat_.SubMoney(target.buy_price_);
                            p_data.AddReportMonthMinus(target.buy_price_, AP_COST_SHOPBUY_OTHER, false);
                        }
                        else
                        {
                            // When funds are short, a dialog is shown and nothing is bought or
                            // paid.
                            return Push(MakeDialog("お金が足りません"));
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    fm.Pop();
                }
            }
            else
            {
                // Any type not handled above goes to UpdateShopAndEvents.
                return UpdateShopAndEvents();
            }
            // Every branch that does not return earlier ends the frame with true.
            return true;
        }
    }
}
