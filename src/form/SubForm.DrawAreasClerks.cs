/*
 * Draws one of several sub-screens chosen by type_: a battle-preparation panel with a fixed round
 * list, the floor-manager assignment list, a clerk detail card in three variants, and a yearly
 * sales result with an animated rank counter. Any other type_ goes to DrawEvents, and the
 * invest/sale, rank-up and construction-select types draw nothing here. Each screen draws its
 * window first, then its box, then its contents on top. The method reads shared state (select_,
 * frame_, tempAnime_cnt, p_data, apdat_, temp_flgSetClerk, clerk_v, clerk) and registers touch
 * regions through surface.GameView.AddTouch as it draws.
 */
using System;
using System.IO;
using bririlin.unity.util;
using bririlin.unity.ui;
using bririlin.unity.surface;
using UnityEngine;
using java.io;
using java.util;
using Vector2 = UnityEngine.Vector2;
using JString = java.lang.JString;
using Graphics = bririlin.unity.ui.Graphics;

using data_kasa;
using game_kasa;
using main;
using MyModel.Enum;

namespace form
{
    public partial class SubForm : MyFormBase
	{
		/**
		 * 描写 9
		 * @param g 
		 */
		void DrawAreasClerks(Graphics g)
		{
			// 投資売却画面
			if( type_ == TYPE_AREA_INVEST_SALE ){
			// 区画ランクアップ画面
			}else if( type_ == TYPE_AREA_LVUP ){

			// 区画工事種類選択画面
			}else if( type_ == TYPE_AREA_CONST_SELECT ){
				
			// 対決準備画面
			}else if( type_ == TYPE_AREA_BATTLE ){
apdat_.DrawWindow( g , 222 , 156 , 0 , "対決前準備" ) ;

apdat_.DrawBox( g , 17 , 85 , 224 , 176 ) ;

int py = 66 ;
g.SetColor( SC_WINDOW_BLACK ) ;
g.DrawString( "ｽｺﾔｶﾃﾞﾊﾟｰﾄ" , 36 , py ) ;


py = 94 ;
// The two arrays run in parallel and are indexed by the loop's i. Rows sit 16 px apart, so round 3
// (i = 2) is drawn at y 94 + 32 = 126.
string[] rival_name = { "売上対決" , "来客数対決" , "ﾊｰﾄ所持数" , "所持金対決" , "特殊ｺﾏﾝﾄﾞ" } ;
string[] rival_info = { "10,000,000万" , "50人" , "50" , "5,000,000,000万" , "設定なし" } ;
for( int i = 0 ; i < 5 ; i++ )
{
	g.SetColor( SC_WINDOW_BLACK ) ;
	g.DrawString( ( i + 1 ) + "R" , 26 , py + i * 16 ) ;
	g.SetColor( SC_WINDOW_BLUE ) ;
	g.DrawString( rival_name[ i ] , 44 , py + i * 16 ) ;
	g.SetColor( SC_WINDOW_BLACK ) ;
	g.DrawString( rival_info[ i ] , 164 , py + i * 16 , Graphics.CENTER ) ;
}

py = 184 ;
// The confirm label is drawn as a filled highlight with centered text, and this branch registers
// no touch for it.
g.SetColor( SC_WINDOW_SELECT ) ;
g.FillRect( 90 , py , 60 , 17 ) ;
g.SetColor( SC_WINDOW_BLACK ) ;
g.DrawString( "準備完了" , 120 , py + 3  , Graphics.CENTER ) ;

			// 対決情報
			}else if( type_ == TYPE_AREA_RIVAL_INFO ){
				Draw_areaRivalInfo( g );
			// ｽｺﾔｶﾃﾞﾊﾟｰﾄ店長設定
			}else if( type_ == TYPE_CLERK_MANAGER ){
apdat_.DrawWindow( g , 222 , 181 , 0 , "ﾌﾛｱﾏﾈｰｼﾞｬｰ設定" ) ;

apdat_.DrawBox( g , 17 , 67 , 224 , 174 ) ;
int __y = 52 ; 

g.SetColor( SC_WINDOW_BLACK ) ;
g.DrawString( "担当" , 35 , __y ) ;
g.DrawString( "店員名" , 134 , __y ) ;
// These band labels are indexed by count_cnt, the position of an enabled flag, not by the row
// number i.
string[] clerk_type = { "9F ⇔ 12F" , "5F ⇔  8F" , "1F ⇔  4F" , "B1F ⇔ B3F" } ;
__y = 73 ;
// Draws four frames 24 px tall, each with a divider at x 89 and a tinted label cell to its left.
for( int i = 0 ; i < 4 ; i++ )
{
	g.SetColor( Graphics.GetColorOfRGB( 215 , 205 , 227 ) ) ;
	g.DrawRect( 22 , __y + 24 * i , 197 , 22 ) ;
	g.DrawLine( 89 , __y + 24 * i , 89 , ( __y + 24 * ( i + 1 ) - 2 ) , 1 ) ;
	g.SetColor( Graphics.GetColorOfRGB( 239 , 232 , 248 ) ) ;

	g.FillRect( 23 , __y + 24 * i + 1 , 66 , 21 ) ;
}

// count_cnt is shared across rows, so each row takes the next true entry of temp_flgSetClerk and
// disabled bands are skipped. For flags {false,true,true,true}, rows 0–2 show bands 1–3, and row 3
// finds no flag left and hits the continue.
int count_cnt = 0 ;
for( int i = 0 ; i < 4 ; i++ )
{
	// The highlight is drawn before the flag scan, so a selected row stays highlighted even when
	// it ends up with no band.
	if( i == select_ )
	{
		g.SetColor( SC_WINDOW_SELECT ) ;
		g.FillRect( 94 , __y + 24 * i + 4 , 122 , 15 ) ;
		apdat_.resCom2_.seb[ 0 ].Draw( g , 221 - 1 , __y + 24 * i + 4 + 7 , apdat_.resCom2_.img , -1 ) ;
	}

	for( ; count_cnt < temp_flgSetClerk.Length ; count_cnt++ )
	{
		if( temp_flgSetClerk[ count_cnt ] == true )
			 break ;
	}
	if( count_cnt == temp_flgSetClerk.Length )
		continue ;
	g.SetColor( Graphics.GetColorOfRGB( 0 , 0 , 255 ) ) ;
	// Band index 3 is drawn 6 px further left than the others. An index above 3 gets no label but
	// still reads clerk_id.
	if( count_cnt < 3 )
	    g.DrawString( clerk_type[ count_cnt ] , 31 , __y + 24 * i + 6 ) ;
	if( count_cnt == 3 )
	    g.DrawString( clerk_type[ count_cnt ] , 25 , __y + 24 * i + 6 ) ;
	// A clerk_id of -1 marks an empty slot. Both outcomes register the same touch, whose value
	// 131072 | i carries the row number i, not the band index.
	if( p_data.clerk_id[ count_cnt ] != - 1 )
	{
		g.SetColor( SC_WINDOW_BLACK ) ;
		g.DrawString( apdat_.clerk[ p_data.clerk_id[ count_cnt ] ].name_ , 155 , __y + 24 * i + 6 , Graphics.CENTER ) ;

		surface.GameView.AddTouch( g , 11 , 92 , __y + 24 * i + 3 , 126 , 17 , 131072 | i , TouchOption.Create( 16 ).Margin( i == 0 ? 0 : 0 , 0 , 6 , 6 ) ) ;
	}
	else
	{
		g.SetColor( SC_WINDOW_GRAY ) ;
		g.DrawString( "設定なし" , 155 , __y + 24 * i + 6 , Graphics.CENTER ) ;

		surface.GameView.AddTouch( g , 11 , 92 , __y + 24 * i + 3 , 126 , 17 , 131072 | i , TouchOption.Create( 16 ).Margin( i == 0 ? 0 : 0 , 0 , 6 , 6 ) ) ;
	}
	// Steps past the flag just used, so the next row resumes its search after it.
	count_cnt++ ;
}


// internal_count counts the false flags before the first true one. The details below use select_ +
// internal_count as the band index; for flags {false,true,true,true} and select_ 1, that is index
// 2, the same band row 1 shows.
int internal_count = 0 ;

for( int i = 0 ; i < temp_flgSetClerk.Length ; i++ )
{
	if( temp_flgSetClerk[ i ] == true )
	 break ;
	internal_count++ ;
}

// The bounds check keeps the index inside clerk_id, and a -1 slot shows no detail lines.
if( select_ + internal_count < p_data.clerk_id.Length )
{
	int clerkId = p_data.clerk_id[ select_ + internal_count ] ;
	if( clerkId != - 1 )
	{
		data_kasa.Clerk c = apdat_.clerk[ clerkId ] ;
		__y = 177 ;
		g.SetColor( SC_WINDOW_BLUE ) ;
		g.DrawString( "気配り" , 24 , __y ) ;
		g.DrawString( "察知力" , 90 , __y ) ;
		g.DrawString( "月給 " , 155 , __y ) ;
		g.SetColor( SC_WINDOW_BLACK ) ;
		g.DrawString( "" + c.tender_ , 80 - 2 , __y , Graphics.RIGHT ) ;
		g.DrawString( "" + c.sharp_ , 146 - 2 , __y , Graphics.RIGHT ) ;
		g.DrawString( LF( ",+6" ) , MyFormBase.YEN( "万" , c.salary_ ) , 217 , __y , Graphics.RIGHT ) ;
		__y += 16 ;
		g.DrawString( c.explain_ , 120 , __y , Graphics.CENTER ) ;
	}
}	


			// 店員情報
			}else if( type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_DEPART || type_ == TYPE_CLERK_SELECT_INFO ){
		    	// All three info types share one layout. Only the selection variant shows "n/size"
		    	// in its title and the pulsing arrows.
		    	if( type_ == TYPE_CLERK_SELECT_INFO )
		    	{
					apdat_.DrawWindow( g , 222 , 150 , 0 , "" + MyFormBase.LT( "店員情報" ) +" " + ( select_ + 1 ) + "/" + ( clerk_v.Size() ) ) ;
					apdat_.DrawBox( g , 17 , 66 + 25 * 1 , 224 , 171 ) ;
			    	// frame_ % 20 / 5 steps 0–3 every 5 frames and repeats every 20, so the arrows
			    	// drift outward by up to 3 px. For example, frame_ 47 gives 7 / 5 = 1.
			    	int leftArrowX=120 - ARROW_WIDTH - 6 - ( frame_ % 20 / 5 ) ;
			    	int rightArrowX=120 + ARROW_WIDTH + 3 + ( frame_ % 20 / 5 ) ;
			    	// The left arrow registers value 3 and the right arrow value 2.
			    	surface.GameView.AddTouch( g , 1 , leftArrowX , 52 , apdat_.resCom2_.seb[11] , 3 , 16 );
			    	surface.GameView.AddTouch( g , 1 , rightArrowX , 52 , apdat_.resCom2_.seb[11] , 2 , 18 );
		    	}else{
					apdat_.DrawWindow( g , 222 , 150 , 0 , "店員情報" ) ;
					apdat_.DrawBox( g , 17 , 66 + 25 * 1 , 224 , 171 ) ;
		    	}
		    	// The selection variant reads the clerk at select_ from clerk_v. The other
		    	// variants use the clerk field.
		    	data_kasa.Clerk c ;
		    	if( type_ == TYPE_CLERK_SELECT_INFO )
		    	{
					c = (data_kasa.Clerk)(clerk_v.ElementAt(select_));
		    	}
		    	else
		    	{
					c = clerk ;
		    	}

		    	int cy = 73 ;
		    	int cx = 84;
		    	
				g.DrawImage( apdat_.resCom2_.img[ c.imgId_ ] , cx - 38, cy - 6 , 0 , 21 , 14 , 21 ) ;
				g.SetColor(SC_WINDOW_BLACK);
		    	
				g.DrawString( bririlin.unity.util.StringUtil.Replace(LT("<0>さん"),c.name_ ),cx, cy);
				
				cy = 98 ;
				// w is the combined width of the kind and bonus texts, and the line starts 10 px
				// left of centering by w. The 34 px "品質" gap is not in w. For widths 60 and 40, cx
				// = 60, the label goes at 120 and the bonus at 154.
				string kindText=bririlin.unity.util.StringUtil.Replace(LT("<0>系店舗"),LT(data_kasa.TenantData.KIND_NAME[c.bonus_tenantKind_]));
				string bonusText=bririlin.unity.util.StringUtil.Replace(LT("<0>ｱｯﾌﾟ"),""+c.bonus_param_);
              	int w = ((GetStringLength(g,kindText)+GetStringLength(g,bonusText)));
              	cx=120-w/2-10;

              	g.SetColor(SC_WINDOW_BLUE);
              	g.DrawString(LF(",-5"),kindText, cx, cy);
              	cx+=GetStringLength(g,kindText);
              	g.DrawString("品質", cx, cy);
              	cx+=34;
              	
              	g.SetColor(SC_WINDOW_BLACK);
              	g.DrawString(bonusText, cx, cy);

              	cy = 98 + 19 ;
				g.SetColor( SC_WINDOW_BLUE ) ;
				g.DrawString( "気配り" , 26 , cy ) ;
				g.DrawString( "察知力" , 130 , cy ) ;
				apdat_.DrawNumImage( g , 6 , c.tender_ , 96 , cy + 1 , 0 , 20 ) ;
				apdat_.DrawNumImage( g , 6 , c.sharp_ , 199 , cy + 1 , 0 , 20 ) ;
				cy += 17 ;
				g.SetColor( SC_WINDOW_BLUE ) ;
				g.DrawString( "契約金" , 26 , cy ) ;
				
				// The en-US language code moves the "月給" label 4 px to the left.
				int salaryShiftX=bririlin.unity.util.Language.GetLanguageCode()=="en-US"?-4:0;
              	g.DrawString( "月給" , 130+salaryShiftX , cy ) ;
		
   if( !MyFormBase.Jp() )	//海外版なら金額の通貨処理を変更
	{
		// Contract fee and salary are multiplied by 10 only when the build is not Japanese and
		// SysPropies.UsdConvertRate is 0. Every other case draws the stored value.
		if( apdat_.sysSave_.ints[ (int)SysPropies.UsdConvertRate ] == 0 )
		{
			apdat_.DrawMoneyNumImage( g , 6 , c.contract_ * 10 , 106 , cy + 1 , 0 , 20 ) ;
		}
		else
		{
			apdat_.DrawMoneyNumImage( g , 6 , c.contract_ , 106 , cy + 1 , 0 , 20 ) ;
		}
	}
	else
	{
			apdat_.DrawMoneyNumImage( g , 6 , c.contract_ , 106 , cy + 1 , 0 , 20 ) ;
	}
	if( !MyFormBase.Jp() )	//海外版なら金額の通貨処理を変更
	{
		if( apdat_.sysSave_.ints[ (int)SysPropies.UsdConvertRate ] == 0 )
		{
			apdat_.DrawMoneyNumImage( g , 6 , c.salary_ * 10 , 199 , cy + 1 , 0 , 20 ) ;
		}
		else
		{
			apdat_.DrawMoneyNumImage( g , 6 , c.salary_ , 199 , cy + 1 , 0 , 20 ) ;
		}
	}
	else
	{
			apdat_.DrawMoneyNumImage( g , 6 , c.salary_ , 199 , cy + 1 , 0 , 20 ) ;
	}
		g.SetColor(SC_WINDOW_BLACK);
		cy += 19 ;
		//説明表示
		g.DrawString(c.explain_, 120, cy, Graphics.CENTER);
		// A separator is drawn 5 px above the explanation text, in a light blue.
		g.SetColor( Graphics.GetColorOfRGB( 197 , 227 , 245 ) ) ;
		g.DrawLine(19, cy-5 , 221 , cy-5 , 1);
        // Each info variant gets one command button. The four values DrawCommand returns become
        // the touch rectangle (x, y, width, height), and every variant registers touch value 0.
        if( type_ == TYPE_CLERK_INFO )
		{
			cy = 174 ;
			string[] infoLabel = new string []{ "解雇する" } ;
			int[] commandInfo = DrawCommand( g , infoLabel[ 0 ] , 120 , cy + 3 , Graphics.CENTER , true , 1 , true ) ;
			surface.GameView.AddTouch(g,2,commandInfo[0],commandInfo[1],commandInfo[2],commandInfo[3],0,TouchOption.Create(2)) ;
		}
		else if( type_ == TYPE_CLERK_SELECT_INFO )
		{
			cy = 174 ;
			string[] infoLabel = new string []{ "雇用する" } ;
			int[] commandInfo = DrawCommand( g , infoLabel[ 0 ] , 120 , cy + 3 , Graphics.CENTER , true , 1 , true ) ;
			surface.GameView.AddTouch(g,2,commandInfo[0],commandInfo[1],commandInfo[2],commandInfo[3],0,TouchOption.Create(2)) ;
		}
		else if( type_ == TYPE_CLERK_INFO_DEPART )
		{
			cy = 174 ;
			string[] infoLabel = new string []{ "追跡する" } ;
			int[] commandInfo = DrawCommand( g , infoLabel[ 0 ] , 120 , cy + 3 , Graphics.CENTER , true , 1 , true ) ;
			surface.GameView.AddTouch(g,2,commandInfo[0],commandInfo[1],commandInfo[2],commandInfo[3],0,TouchOption.Create(2)) ;
		}
			// 売上結果発表
			}else if( type_ == TYPE_SALE_RESULT ){

apdat_.DrawWindow( g , 222 , 162 , 0 , "結果発表" ) ;

apdat_.DrawBox( g , 17 , 41 + 19 , 224 , 182 ) ;
int _y = 81 ;
g.DrawImage( apdat_.resCom2_.img[ 31 ] , 30 , _y ) ;


g.SetColor( Graphics.GetColorOfRGB( 41 , 15 , 10 ) ) ;
g.DrawRect( 58 , 85 , 127 , 23 ) ;
g.SetColor( Graphics.GetColorOfRGB( 169,119,86 ) ) ;
g.DrawRect( 59, 86 , 127 - 2 , 23 - 2 ) ;
g.SetColor( Graphics.GetColorOfRGB( 254 , 249 , 235 ) ) ;
g.FillRect( 60 , 87 , 125 - 1 , 21 - 1 ) ;

_y = 66 ;
g.SetColor( SC_WINDOW_BLACK ) ;
g.DrawString( "今年の一番売上の高い建物" , 120 , _y , Graphics.CENTER ) ;


// Non-Japanese builds move the rank digits and the final rank number 8 px to the right.
int rankShiftX=0;
if( !MyFormBase.Jp() )
	{
		rankShiftX = 8;
	}

_y = 92 ;
g.SetColor( SC_WINDOW_BLUE ) ;
g.DrawString(LF( "11,-5" ) ,"全国ﾗﾝｸ", 67 , _y);

// Before animeTime[0] no rank is drawn. From animeTime[1] on, the else below draws the full
// number. Between the two, each digit shows random values until its settle time: thousands 60
// frames before animeTime[1], hundreds 40, tens 20.
if( tempAnime_cnt >= saleResult_animeTime[ 0 ] )
	if( tempAnime_cnt < saleResult_animeTime[ 1 ] )
	{
		int x = 159 ;
		int xstep = 9 ;
		// The digits come from division: rank 1234 gives 1, then 1234 / 100 % 10 = 2, 3, and 4. A
		// settled leading digit above the rank's magnitude is left blank, so rank 57 shows only
		// "5" and the last digit.
		int digit = p_data.now_departRank / 1000 ;

		if( tempAnime_cnt < saleResult_animeTime[ 1 ] - 60 )
		{
			apdat_.DrawNumImage( g , 9 , game_kasa.GameUtil.Random( 10 ) , x - xstep * 3 + rankShiftX , _y - 1, 0 , 4 ) ;
		}
		else if( p_data.now_departRank >= 1000 )
		{
			apdat_.DrawNumImage( g , 9 , digit , x - xstep * 3 + rankShiftX , _y - 1 , 0 , 4 ) ;
		}

		digit = p_data.now_departRank / 100 % 10 ;

		if( tempAnime_cnt < saleResult_animeTime[ 1 ] - 40 )
		{
			apdat_.DrawNumImage( g , 9 , game_kasa.GameUtil.Random( 10 ) , x - xstep * 2 + rankShiftX , _y - 1 , 0 , 4 ) ;
		}
		else if( p_data.now_departRank >= 100 )
		{
			apdat_.DrawNumImage( g , 9 , digit , x - xstep * 2 + rankShiftX , _y - 1 , 0 , 4 ) ;
		}

		digit = p_data.now_departRank / 10 % 10 ;

		if( tempAnime_cnt < saleResult_animeTime[ 1 ] - 20 )
		{
			apdat_.DrawNumImage( g , 9 , game_kasa.GameUtil.Random( 10 ) , x - xstep + rankShiftX , _y - 1 , 0 , 4 ) ;
		}
		else if( p_data.now_departRank >= 10 )
		{
			apdat_.DrawNumImage( g , 9 , digit , x - xstep + rankShiftX , _y - 1 , 0 , 4 ) ;
		}

		digit = p_data.now_departRank % 10 ;

		if( tempAnime_cnt < saleResult_animeTime[ 1 ] )
		{
			apdat_.DrawNumImage( g , 9 , game_kasa.GameUtil.Random( 10 ) , x + rankShiftX , _y - 1 , 0 , 4 ) ;
		}
		else
		{
			apdat_.DrawNumImage( g , 9 , digit , x + rankShiftX , _y - 1 , 0 , 4 ) ;
		}
	}
	else
	{
		apdat_.DrawNumImage( g , 9 , p_data.now_departRank , 159 + rankShiftX , _y - 1 , 1 , 4 ) ;
	}

g.DrawString( "位" , 178 , _y , Graphics.RIGHT ) ;
_y += 19 ;

_y = 114 ;
// The building image is moved left by 16 px per size_yoko_ unit from x 120.
g.DrawImage( apdat_.resCom_.img[ tenant_data.parent.chip_tenant.img_ ] , 120 - tenant_data.parent.chip_tenant.size_yoko_ * 16 , _y ) ;
_y = 165 ;
g.SetColor( SC_WINDOW_BLACK ) ;
// number_shop is stored 0-based and shown 1-based.
g.DrawString( tenant_data.parent.chip_tenant.name_ + " " + bririlin.unity.util.StringUtil.Replace(LT("<0>号店"),""+(tenant_data.number_shop+1)) , 120 , _y , Graphics.CENTER ) ;
_y = 157 ;

// Until animeTime[2], both characters hold poses 0 and 1 and image 103 is overlaid.
if( tempAnime_cnt < saleResult_animeTime[ 2 ] )
{
	apdat_.DrawSeb( g , 194 , _y , apdat_.resCom2_.seb[ 45 ] , apdat_.resCom2_.img[ 101 ] , 0 ) ;
	apdat_.DrawSeb( g , 48 , _y , apdat_.resCom2_.seb[ 44 ] , apdat_.resCom2_.img[ 100 ] , 1 ) ;
	g.DrawImage( apdat_.resCom2_.img[ 103 ] , 26 , _y - 39 ) ;
}
else
{
	// ranking_step is clamped to the last index of ranking_eva, so a step beyond the table uses
	// its last entry. That entry's goal_older is the rank threshold.
	var rk = p_data.ranking_step ;
	int a_stage = apdat_.ranking_eva.Length - 1;		//Aランク (今後ランクがあがる可能性がたまにある。その時配列がマジックナンバーをして死ぬため現存するランクは主に配列番号を長さとしてカウントするように調整)
	if( rk >= a_stage )
		rk = a_stage;
	int out_step = apdat_.ranking_eva[ rk ].goal_older ;

	// A larger number is a worse rank. If the rank fell below pri_departRank, both characters take
	// pose 2. If it is still above goal_older, they take poses 0 and 1. Otherwise they alternate.
	if( p_data.now_departRank > p_data.pri_departRank )
	{
		apdat_.DrawSeb( g , 194 , _y , apdat_.resCom2_.seb[ 45 ] , apdat_.resCom2_.img[ 101 ] , 2 ) ;
		apdat_.DrawSeb( g , 48 , _y , apdat_.resCom2_.seb[ 44 ] , apdat_.resCom2_.img[ 100 ] , 2 ) ;
	}
	else if( p_data.now_departRank > out_step )
	{
		apdat_.DrawSeb( g , 194 , _y , apdat_.resCom2_.seb[ 45 ] , apdat_.resCom2_.img[ 101 ] , 0 ) ;
		apdat_.DrawSeb( g , 48 , _y , apdat_.resCom2_.seb[ 44 ] , apdat_.resCom2_.img[ 100 ] , 1 ) ;
	}
	else
	{
		// tempAnime_cnt % 6 / 3 is 0 for three frames and 1 for the next three, giving poses 3 and
		// 4. For example, a count of 10 gives 4 / 3 = 1, so pose 4.
		int pose = tempAnime_cnt % 6 / 3 + 3 ;
		apdat_.DrawSeb( g , 194 , _y , apdat_.resCom2_.seb[ 45 ] , apdat_.resCom2_.img[ 101 ] , pose ) ;
		apdat_.DrawSeb( g , 48 , _y , apdat_.resCom2_.seb[ 44 ] , apdat_.resCom2_.img[ 100 ] , pose ) ;
	}
}

// The prize line appears 8 frames after the characters change pose. Its amount comes from
// GetDepartRankingPrice for the current rank.
if( tempAnime_cnt >= saleResult_animeTime[2] + 8)
{
	_y = 185 ;
	int value = p_data.GetDepartRankingPrice( p_data.now_departRank ) ;
	g.SetColor( SC_WINDOW_BLACK ) ;
	var prizeText=StringUtil.Replace(LT("賞金  <0>ｹﾞｯﾄ"),YEN( "万円" , value ));
	g.DrawString( prizeText , 120 , _y , Graphics.CENTER ) ;
}

// Registered every time this screen is drawn, whatever stage the animation has reached.
surface.GameView.AddTouch( 2 ) ;
			// 常連情報
			}else{
				// Every type_ not matched above is drawn by DrawEvents.
				DrawEvents(g);
			}
		}

	}
}
