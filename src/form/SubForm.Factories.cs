/*
 * Builds SubForm popups: talk dialogs, event lists and news boards. Each factory fills a fresh
 * SubForm with its type, zeroed position and selection, and the data that type needs, then returns
 * it. Talk and news texts are tab-separated strings whose <n> placeholders are filled from arg by
 * StringUtil.Replace before splitting or layout. A few talk message ids and news ids are replaced
 * by built-in text, which for talk depends on the Jp() branch, the UsdConvertRate system setting
 * and, outside Jp, the language code.
 */
using System;
using bririlin.unity.util;
using bririlin.unity.ui;
using java.lang;
using main;
using data_kasa;
using MyModel.Enum;


namespace form {
	public partial class SubForm : MyFormBase{
	
		// SubForm.TYPE_TALK
		public static SubForm MakeTalkForm(int msgId, string arg) {
			AppData appData = AppData.GetInstance();

			// A talk record has the form "character\tnext\ttext\ttext...". For example,
			// "84\t-1\tA\tB" gives humanCharaIndex_ 84, nextIndex_ -1 and the pages ["A","B"].
			string talk = AppData.talks_[msgId];

			if(Jp()){
				// In this Jp branch, ids 114, 115 and 91 get the same text under either rate
				// setting. Only id 113 differs, naming a dollar sum when the setting is 1.
				if (appData.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 1) {
					
					if (msgId == 113) {
						talk = "84\t-1\t" +LT("どうも、こんにちわ。") +"\t"+LT("先日まで熱海の温泉でバナナを食べワニを観察する日々を送ってたのですが追い出されてしまいました…")+"\t"+LT("なんとか歩いて近くまで来ましたが、さっき宝くじが$6,000,000ほど当たっていたので今後は買い物を満喫しようと思ってます。")+"\t"+LT("よろしくね。");
					}
					if (msgId == 114) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金<1>をいただきました。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 115) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金<1>をいただきました。")+"\t"+LT("全国ランクは売上だけではなくて、評判や品質も審査の対象になるようです。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 91) {
						talk = "-1\t-1\t" +LT("今年もっとも売上が高かった店舗は…")+"\t"+LT("年間売上は<0>で、<1>がｴﾝﾄﾘｰされました。")+"\t "+LT("さっそく見に行きましょう。");
					}
				} else {
					
					if (msgId == 113) {
						talk = "84\t-1\t" +LT("どうも、こんにちわ。") +"\t"+LT("先日まで熱海の温泉でバナナを食べワニを観察する日々を送ってたのですが追い出されてしまいました…")+"\t"+LT("なんとか歩いて近くまで来ましたが、さっき宝くじが6億円ほど当たっていたので今後は買い物を満喫しようと思ってます。")+"\t"+LT("よろしくね。");
					}
					if (msgId == 114) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金<1>をいただきました。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 115) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金<1>をいただきました。")+"\t"+LT("全国ランクは売上だけではなくて、評判や品質も審査の対象になるようです。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 91) {
						talk = "-1\t-1\t" +LT("今年もっとも売上が高かった店舗は…")+"\t"+LT("年間売上は<0>で、<1>がｴﾝﾄﾘｰされました。")+"\t "+LT("さっそく見に行きましょう。");
					}
				}
			} else {
			//海外

			if (appData.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 1 && Language.GetLanguageCode() =="en-US"){

					if (msgId == 113) {
						talk = "84\t-1\t" +LT("どうも、こんにちわ。") +"\t"+LT("先日まで熱海の温泉でバナナを食べワニを観察する日々を送ってたのですが追い出されてしまいました…")+"\t"+LT("なんとか歩いて近くまで来ましたが、さっき宝くじが$6,000,000ほど当たっていたので今後は買い物を満喫しようと思ってます。")+"\t"+LT("よろしくね。");
					}
					if (msgId == 114) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金$<1>をいただきました。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 115) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金$<1>をいただきました。")+"\t"+LT("全国ランクは売上だけではなくて、評判や品質も審査の対象になるようです。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 91) {
						talk = "-1\t-1\t" +LT("今年もっとも売上が高かった店舗は…")+"\t"+LT("年間売上は$<0>で、<1>がｴﾝﾄﾘｰされました。")+"\t "+LT("さっそく見に行きましょう。");
					}
				} else {
					
					if (msgId == 113) {
						talk = "84\t-1\t" +LT("どうも、こんにちわ。") +"\t"+LT("先日まで熱海の温泉でバナナを食べワニを観察する日々を送ってたのですが追い出されてしまいました…")+"\t"+LT("なんとか歩いて近くまで来ましたが、さっき宝くじが6億円ほど当たっていたので今後は買い物を満喫しようと思ってます。")+"\t"+LT("よろしくね。");
					}
					if (msgId == 114) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金<1>をいただきました。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 115) {
						talk = "-1\t-1\t" +LT("全国ランクは<0>位でした。<br>あわせて賞金<1>をいただきました。")+"\t"+LT("全国ランクは売上だけではなくて、評判や品質も審査の対象になるようです。")+"\t"+LT("来年もランク上位を目指して頑張りましょう。");
					}
					if (msgId == 91) {
						talk = "-1\t-1\t" +LT("今年もっとも売上が高かった店舗は…")+"\t"+LT("年間売上は<0>で、<1>がｴﾝﾄﾘｰされました。")+"\t "+LT("さっそく見に行きましょう。");
					}
				}
			}

			// Id 126 is overridden after the locale branches, so it gets this text in every
			// language and rate setting.
			if (msgId == 126) {
				talk = "-1\t-1\t" +LT("配置替えでは、店舗を空きスペースにそのまま移動することができます。")+"\t"+LT("階段などは移動ができないのでお気を付け下さい。");
			}

			// A null arg leaves the placeholders in the text unfilled.
			if (arg != null) {
				talk = StringUtil.Replace(talk, arg);
			}
			//文を抽出しておく
			string[] talkAry = StringUtil.Split(talk, "\t");
			//先頭から順に、ターゲットのID， 次に進むインデックス
			int humanCharaIndex = JInteger.ParseInt(talkAry[0]);
			SubForm subForm = new SubForm();
			subForm.talkArg_ = arg;
			
			subForm.type_  = TYPE_TALK;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			subForm.humanCharaIndex_ = humanCharaIndex;
			// The record needs at least three fields: two numbers that JInteger.ParseInt can read,
			// then at least one page, since the first page is laid out at once.
			subForm.nextIndex_ = JInteger.ParseInt(talkAry[1]);
			subForm.textAry_ = new string[talkAry.Length-2];
			JSystem.Arraycopy(talkAry, 2, subForm.textAry_, 0, talkAry.Length-2);
			subForm.textIdx_ = 0;
			
			// This layout is the same as in the other MakeTalkForm overload, and the first page is
			// set here, starting at textIdx_ 0.
			subForm.textLay_ = new TextLayout();
			subForm.textLay_.SetSize(172f, 60f);
			subForm.textLay_.SetSpeed(3000);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			subForm.textLay_.SetLineSpace(4);
			subForm.textLay_.SetText(subForm.textAry_[subForm.textIdx_]);
			
			return subForm;
		}

		/// <summary>
		/// Shows a talk for an explicit character, with text split on tabs into pages. nextIndex_
		/// is fixed at -1 and no leading numeric fields are parsed.
		/// </summary>
		public static SubForm MakeTalkForm(int characterIndex, string text, string arg) {
			if (arg != null) {
				text = StringUtil.Replace(text, arg);
			}
			SubForm subForm = new SubForm();
			subForm.talkArg_ = arg;
			
			subForm.type_  = TYPE_TALK;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			subForm.humanCharaIndex_ = characterIndex;
			subForm.nextIndex_ = -1;
			subForm.textAry_ = StringUtil.Split(text, "\t");
			subForm.textIdx_ = 0;
			
			subForm.textLay_ = new TextLayout();
			subForm.textLay_.SetSize(172f, 60f);
			subForm.textLay_.SetSpeed(3000);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			subForm.textLay_.SetLineSpace(4);
			subForm.textLay_.SetText(subForm.textAry_[subForm.textIdx_]);
			
			return subForm;
		}

		// SubForm.TYPE_EVENT
		public static SubForm MakeEvent(string var_event, string arg) {
			// Unlike the talk factories, arg is passed to Replace without a null check.
			var_event = StringUtil.Replace(var_event, arg);

			string[] events = StringUtil.Split(var_event, "\t");

			SubForm subForm = new SubForm();
			subForm.eventIds_ = new int[events.Length];
			subForm.eventTexts_ = new string[events.Length];
			for (int i = 0; i < events.Length; i ++) {
				// Each tab-separated entry must be "id&text". The id is parsed into eventIds_ and
				// the text goes at the same index of eventTexts_.
				string[] items = StringUtil.Split(events[i], "&", false, false, false);
				subForm.eventIds_[i] = JInteger.ParseInt(items[0]);
				subForm.eventTexts_[i] = items[1];
			}
			
			subForm.type_  = TYPE_EVENT;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			
			// Holds four animation values, starting at zero.
			subForm.eventAnim_ = new int[4];
			
			return subForm;
		}


		// ニュース開催時にひらく掲示板的windows
		// SubForm.TYPE_NEWS
		public static SubForm MakeNews(int id, string arg) {
			AppData appData = AppData.GetInstance();
			// The stored news text is filled first, but ids 17, 9 and 8 discard it for the
			// built-in templates below.
			string text = StringUtil.Replace(appData.newsTexts_[id], arg);

			if (id == 17) {
				// This template uses <0> to <2>. The YEN amount is appended to arg as one more
				// tab-separated field, after the values arg supplies.
				text = StringUtil.Replace(LT("　このほど、<0>の<1>で大量の買物をしていくお客さんが出現。なんでも<2>を超える買物をしていったとのこと。レジを担当した店員も｢まさか、うちの店であんなにも買っていってくれるとは…｣とコメント。<0>は地域にしっかりと根付いてきた証拠ともとれる新たな足跡を残したようです。"), arg + "\t" + YEN("万円", 100));
			}
			if (id == 9) {
				text = StringUtil.Replace(LT("　なんと、<0>が月間<1>の売上を達成したことがわかりました。集計をしていた編集部内でも驚きの声があがり、百貨店業界でも話題騒然となっております。売上の秘密を探ろうと編集部員が変装してお店に潜入したところ、「綺麗な店内と、鮮やかな店の並び。充実した買い物ができました」と編集長の許可を得ずにたくさんのおみやげを買ってきました。はたして次号が発行できるか心配な情勢でもあります。"), arg);
			}
			if (id == 8) {
				text = StringUtil.Replace(LT("　編集部の集計によると、<0>がなんと月間<1>の売上を達成したことが判明しました。さっそく編集部で電話取材を試みたところ「え、そうなんですか。初めて知りましたけどすごいですね」とパートのおばさんも喜んでいました。売上の伸びに応じて新しいお店の導入も進むと嬉しいですね。おめでとう。"), arg);
			}
			
			SubForm subForm = new SubForm();
			subForm.type_ = TYPE_NEWS;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			
			subForm.name_ = appData.newsTitles_[id];
			subForm.text_ = text;
			subForm.textLay_ = new TextLayout(false, true);
			subForm.textLay_.SetSize(159f, 106f);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			subForm.textLay_.SetLineSpace(6);
			subForm.textLay_.SetText(text);
			// Flush comes before GetHeight so the page count below is based on the laid-out
			// height.
			subForm.textLay_.Flush();
			subForm.page_ = 0;
			// Page count from layout height, assuming integer arithmetic. A height of 210 gives
			// (216/18+5)/6 = 17/6, which is 2 pages.
			subForm.pagesNum_ = ((subForm.textLay_.GetHeight()+6) / 18 + 5) / 6;

			if (id == 17) {
				// The title override runs after layout because name_ is not part of the laid-out
				// text.
				subForm.name_ = StringUtil.Replace(LT("<0>のお買い物"), YEN("万", 100));
			}
			if (id == 9) {
				subForm.name_ = StringUtil.Replace(LT("月間売上<0>"), YEN("万", 5000));
			}
			if (id == 8) {
				subForm.name_ = StringUtil.Replace(LT("月間売上<0>"), YEN("万", 500));
			}

			return subForm;	
		}

		/// <summary>
		/// Stores the tenant reference on this form. It is not used by these factories.
		/// </summary>
		public void SetTenant(Tenant in_tenant){
			tenant = in_tenant;

		}

	}
}
