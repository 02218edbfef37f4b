using UnityEngine;
using bririlin.unity.form;
using bririlin.unity.ui;
using data_kasa;
using form;

namespace main{
/// <summary>
/// The start class. The host calls Start once, then Update every frame.
/// </summary>
public class Main : MonoBehaviour{

	// Set by SubForm when the main-menu left button is tapped.
	public static bool QRCode;
	public static Main instance_;

	// What the current frame drew.
	public Graphics g_ = new Graphics();
	public global::surface.GameView view_;

	// The app's screen orientation: 0 is portrait, the host's only one.
	private int orientation_;

	public void Start(){
		instance_ = this;
		AppData apdat = AppData.GetInstance();
		apdat.LoadData();
		apdat.LoadSystem();
		PlayerData.GetInstance();
		FormManager fm = FormManager.GetInstance();
		// Becomes the framework view's instance, which MyFormBase.view_ returns.
		view_ = new global::surface.GameView();
		// The field reads the new game's save when it is pushed.
		apdat.NewGame();
		apdat.frmTest_ = new form.TestForm();
		fm.Push(apdat.frmTest_);
	}

	/// <summary>
	/// One frame: the top form updates, then every form draws, bottom to top, into g_.
	/// </summary>
	public void Update(){
		g_.Reset();
		view_.ClearTouchComponent();
		FormManager fm = FormManager.GetInstance();
		FormBase top = fm.GetTopForm();
		if(top != null){
			top.Update();
		}
		fm.DrawAllForms();
	}

	/// <summary>
	/// True once no form is left (the game was ended).
	/// </summary>
	public bool IsEnd(){
		return FormManager.GetInstance().Count() == 0;
	}

	public int GetOrientation(){
		return orientation_;
	}

	public void SetOrientation(int orientation){
		orientation_ = orientation;
	}
}
}
