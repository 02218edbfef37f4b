using form;

namespace main{
/// <summary>
/// The members that work on SubForm windows.
/// </summary>
public partial class AppData{

	/// <summary>
	/// Shows event id as the event window on the field; arg fills &lt;0&gt;, &lt;1&gt;... of its text.
	/// </summary>
	public void ExecEvent(int id, string arg){
		frmTest_.Push(SubForm.MakeEvent(eventTexts_[id], arg));
	}

	public bool IsTopForm(SubForm f){
		return FormManager.GetInstance().GetTopForm() == f;
	}

	/// <summary>
	/// Closes every SubForm, from the top down.
	/// </summary>
	public void PopAllSubForms(){
		PopSubForms(false);
	}

	/// <summary>
	/// Closes the menu windows only; a window pushed above them stays open. Always true.
	/// </summary>
	public bool RemoveAllMenuForms(){
		PopSubForms(true);
		return true;
	}

	void PopSubForms(bool menusOnly){
		FormManager fm = FormManager.GetInstance();
		for(int i=fm.Count()-1; i>=0; --i){
			SubForm f = fm.GetForm(i) as SubForm;
			if(f != null && (!menusOnly || f.IsMenu())){
				f.Pop();
			}
		}
	}
}
}
