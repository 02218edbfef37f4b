using UnityEngine;
using bririlin.unity.form;
using bririlin.unity.ui;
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
	// The start's save menu (TYPE_SAVE_MENU) while it is open.
	private SubForm saveMenu_;

	public void Start(){
		instance_ = this;
		AppData apdat = AppData.GetInstance();
		apdat.LoadData();
		apdat.LoadSystem();
		apdat.SetBgmVolume();
		FormManager fm = FormManager.GetInstance();
		// Becomes the framework view's instance, which MyFormBase.view_ returns.
		view_ = new global::surface.GameView();
		// The field reads the new game's save when it is pushed.
		apdat.NewGame();
		apdat.frmTest_ = new form.TestForm();
		fm.Push(apdat.frmTest_);
		// With a game save, the save menu asks first; Update acts on its choice once it has closed.
		if(apdat.HasGameSave()){
			saveMenu_ = new SubForm(SubForm.TYPE_SAVE_MENU);
			fm.Push(saveMenu_);
		}
	}

	/// <summary>
	/// One frame: the top form updates, then every form draws, bottom to top, into g_.
	/// </summary>
	public void Update(){
		FormManager fm = FormManager.GetInstance();
		FormBase top = fm.GetTopForm();
		if(top != null){
			top.Update();
		}
		if(saveMenu_ != null && !IsOpen(saveMenu_)){
			SaveMenuClosed();
		}
		// Cleared after Update, since some windows draw all forms inside their Update.
		g_.Reset();
		view_.ClearTouchComponent();
		fm.DrawAllForms();
	}

	/// <summary>
	/// Once the save menu has left the stack: 0 continue (load), 1 new game, 2 delete the save and
	/// start new; a cancel opens it again.
	/// </summary>
	private void SaveMenuClosed(){
		AppData apdat = AppData.GetInstance();
		int result = saveMenu_.result_;
		saveMenu_ = null;
		if(result == 0){
			apdat.LoadGame();
		}
		else if(result == 1){
			apdat.NewGame();
		}
		else if(result == 2){
			apdat.DeleteGame();
			apdat.NewGame();
		}
		else{
			saveMenu_ = new SubForm(SubForm.TYPE_SAVE_MENU);
			FormManager.GetInstance().Push(saveMenu_);
		}
	}

	/// <summary>
	/// True once no form is left (the game was ended).
	/// </summary>
	public bool IsEnd(){
		return FormManager.GetInstance().Count() == 0;
	}

	// True while f is on the form stack.
	private static bool IsOpen(FormBase f){
		FormManager fm = FormManager.GetInstance();
		for(int i = 0; i < fm.Count(); i++){
			if(fm.GetForm(i) == f){
				return true;
			}
		}
		return false;
	}

	public int GetOrientation(){
		return orientation_;
	}

	public void SetOrientation(int orientation){
		orientation_ = orientation;
	}
}
}
